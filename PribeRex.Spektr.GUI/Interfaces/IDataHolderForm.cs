/*
 * A form that is prepared with a DataHolder and exposes a Holder property.
 */
using PribeRex.Spektr.DomainObjects.Model;

namespace PribeRex.Spektr.GUI.Interfaces
{
    internal interface IDataHolderForm
    {
        void PrepareForm(DataHolder holder);
        DataHolder Holder { get; }
    }
}
