/*
 * Contract with a single parameterless Init method; each implementer supplies its behaviour.
 */
namespace PrinoVex.Recovery.PST
{
    interface IProcessControl
    {
        void Init();
    }

}
