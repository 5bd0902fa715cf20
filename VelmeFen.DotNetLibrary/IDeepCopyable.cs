/*
 * Declares one generic member, DeepCopy, returning a value of T.
 */
namespace VelmeFen.DotNetLibrary
{
    public interface IDeepCopyable<T> {
        T DeepCopy();
    }
}
