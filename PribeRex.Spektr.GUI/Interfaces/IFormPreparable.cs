/*
 * A form that is prepared from a file name, a text and a DataProject.
 */
using PribeRex.Spektr.DomainObjects.Model;

namespace PribeRex.Spektr.GUI.Interfaces
{
    internal interface IFormPreparable
    {
        void PrepareForm(string fileName, string text, DataProject project);
    }
}
