/*
 * A form that is prepared with a DataProject and exposes a Project property.
 */
using PribeRex.Spektr.DomainObjects.Model;

namespace PribeRex.Spektr.GUI.Interfaces
{
    internal interface IProjectForm
    {
        void PrepareForm(DataProject project);
        DataProject Project { get; }

    }
}
