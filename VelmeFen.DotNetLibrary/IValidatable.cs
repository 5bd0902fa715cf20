/*
 * Adds an explicit Validate call to the standard INotifyDataErrorInfo error-reporting contract.
 */
using System.ComponentModel;

namespace VelmeFen.DotNetLibrary
{
    public interface IValidatable : INotifyDataErrorInfo
    {
        bool Validate();
    }
}
