/*
 * Wraps one Chilkat email object so callers can fill it through write-only properties and methods,
 * then write it out. Each setter skips null or empty input and catches any exception, logging its
 * message and stack trace instead of throwing, so the caller is never told that a field failed.
 * Typical use is to set addresses, subject, bodies and attachments, then call Save.
 */
using System;
using System.Collections.Generic;
using Chilkat;
using log4net;

namespace PrinoVex.Recovery.PST
{
    public class Mail
    {
        /// <summary>
        /// Internal, so other types in the assembly can reach the underlying email directly.
        /// </summary>
        internal Chilkat.Email m_objEmail;
        /// <summary>
        /// Shared by all instances, and since it is public and not readonly, any caller can replace
        /// it.
        /// </summary>
        public static ILog m_objLogFile = log4net.LogManager.GetLogger("ErrorWarnings");

        public Mail()
        {
            m_objEmail = new Chilkat.Email();
            // Runs log4net's XML configuration again on every construction, so each new Mail
            // re-reads the logging setup.
            log4net.Config.XmlConfigurator.Configure();
        }

        /// <summary>
        /// No property here has a getter, so nothing set through this class can be read back.
        /// </summary>
        public string From
        {
            set
            {
                try
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        m_objEmail.From = value;
                    }
                }
                catch (Exception ex)
                {
                    m_objLogFile.Error("Mail Class -> From :: " + ex.Message);
                    m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
                }
            }
        }

        public string FromAddress
        {
            set
            {
                try
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        m_objEmail.FromAddress = value;
                    }
                }
                catch (Exception ex)
                {
                    m_objLogFile.Error("Mail Class -> FromAddress :: " + ex.Message);
                    m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
                }
            }
        }

        /// <summary>
        /// Each assignment appends one more recipient with an empty display name rather than
        /// replacing earlier ones, so setting it twice yields two To addresses.
        /// </summary>
        public string To
        {
            set
            {
                try
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        m_objEmail.AddTo("", value);
                    }
                }
                catch (Exception ex)
                {
                    m_objLogFile.Error("Mail Class -> To :: " + ex.Message);
                    m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
                }
            }
        }

        /// <summary>
        /// Passes the whole string unchanged to AddMultipleTo, which takes several addresses at
        /// once; unlike To, no display name is supplied.
        /// </summary>
        public string MultipleTo
        {
            set
            {
                try
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        m_objEmail.AddMultipleTo(value);
                    }
                }
                catch (Exception ex)
                {
                    m_objLogFile.Error("Mail Class -> MulyipleTo :: " + ex.Message);
                    m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
                }
            }
        }

        /// <summary>
        /// Same pattern as To: each assignment appends a CC recipient with an empty name.
        /// </summary>
        public string CC
        {
            set
            {
                try
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        m_objEmail.AddCC("", value);
                    }
                }
                catch (Exception ex)
                {
                    m_objLogFile.Error("Mail Class -> CC :: " + ex.Message);
                    m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
                }
            }
        }

        public string MultipleCC
        {
            set
            {
                try
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        m_objEmail.AddMultipleCC(value);
                    }
                }
                catch (Exception ex)
                {
                    m_objLogFile.Error("Mail Class -> MultipleCC :: " + ex.Message);
                    m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
                }
            }
        }

        /// <summary>
        /// Same pattern as To: each assignment appends a BCC recipient with an empty name.
        /// </summary>
        public string BCC
        {
            set
            {
                try
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        m_objEmail.AddBcc("", value);
                    }
                }
                catch (Exception ex)
                {
                    m_objLogFile.Error("Mail Class -> BCC :: " + ex.Message);
                    m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
                }
            }
        }

        public string MultipleBcc
        {
            set
            {
                try
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        m_objEmail.AddMultipleBcc(value);
                    }
                }
                catch (Exception ex)
                {
                    m_objLogFile.Error("Mail Class -> MultipleBcc :: " + ex.Message);
                    m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
                }
            }
        }

        public string Subject
        {
            set
            {
                try
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        m_objEmail.Subject = value;
                    }
                }
                catch (Exception ex)
                {
                    m_objLogFile.Error("Mail Class -> Subject :: " + ex.Message);
                    m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
                }
            }
        }

        /// <summary>
        /// Adds the text as a plain-text alternative body part rather than one single body, so it
        /// can sit beside the part set by HTMLBody.
        /// </summary>
        public string Body
        {
            set
            {
                try
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        m_objEmail.AddPlainTextAlternativeBody(value);
                    }
                }
                catch (Exception ex)
                {
                    m_objLogFile.Error("Mail Class -> Body :: " + ex.Message);
                    m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
                }
            }
        }

        public string Charset
        {
            set
            {
                try
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        m_objEmail.Charset = value;
                    }
                }
                catch (Exception ex)
                {
                    m_objLogFile.Error("Mail Class -> Body :: " + ex.Message);
                    m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
                }
            }
        }

        /// <summary>
        /// Because of the empty-string guard, an existing HTML body cannot be cleared through this
        /// property.
        /// </summary>
        public string HTMLBody
        {
            set
            {
                try
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        m_objEmail.SetHtmlBody(value);
                    }
                }
                catch (Exception ex)
                {
                    m_objLogFile.Error("Mail Class -> LocalDate :: " + ex.Message);
                    m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
                }
            }
        }

        /// <summary>
        /// There is no empty check, since DateTime is a value type, so every assignment is passed
        /// on, including default(DateTime).
        /// </summary>
        public DateTime LocalDate
        {
            set
            {
                try
                {
                    m_objEmail.LocalDate = value;
                }
                catch (Exception ex)
                {
                    m_objLogFile.Error("Mail Class -> LocalDate :: " + ex.Message);
                    m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
                }
            }
        }

        /// <summary>
        /// Attaches the file at the given path; any return value from Chilkat is discarded, so the
        /// caller cannot tell whether the file was added.
        /// </summary>
        public void AddAttachmentFile(string value)
        {
            try
            {
                if (!string.IsNullOrEmpty(value))
                {
                    m_objEmail.AddFileAttachment(value);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("Mail Class -> AddAttachmentFile :: " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Attaches in-memory bytes under the given name; a non-empty name and non-null data are
        /// both needed, or nothing is added.
        /// </summary>
        public void AddAttachmentFile(string value,byte[] AttachmentData)
        {
            try
            {
                if (!string.IsNullOrEmpty(value) && AttachmentData != null)
                {
                    m_objEmail.AddDataAttachment(value, AttachmentData);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("Mail Class -> AddAttachmentFile(2) :: " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// There is no null check: the byte array goes straight to Chilkat, and any exception is
        /// only logged.
        /// </summary>
        public void AttachMessage(byte[] Content)
        {
            try
            {
                m_objEmail.AttachMessage(Content);
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("Mail Class -> AttachMessage :: " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Reports success only when SaveEml returns true and does not throw.
        /// </summary>
        public bool Save(string Path)
        {
            bool blnResult = false;
            try
            {
                blnResult = m_objEmail.SaveEml(Path);
            }
            catch (Exception ex)
            {
                blnResult=false;
                m_objLogFile.Error("Mail Class -> Save :: " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
            return blnResult;
        }

        /// <summary>
        /// Path names a file to read through the email object; the result is null if the call
        /// throws.
        /// </summary>
        public byte[] GetContent(string Path)
        {
            byte[] bContents=null;
            try
            {
                bContents = m_objEmail.GetFileContent(Path);
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("Mail Class -> GetContent :: " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
            return bContents;
        }

        /// <summary>
        /// Returns Chilkat's result for the related file, or an empty string when the path is empty
        /// or the call throws, so callers cannot tell those two cases apart.
        /// </summary>
        public string AddRelatedFile(string value)
        {
            try
            {
                if (!string.IsNullOrEmpty(value))
                {
                   return m_objEmail.AddRelatedFile(value); 
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("Mail Class -> AddRelatedFile :: " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
            return "";
        }
    }
}
