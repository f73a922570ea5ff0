/*
 * Tells whether an update entry replaces a file or removes it.
 */
namespace AutoUpdate
{
    public enum ChangeType
    {
        Change,
        Delete
    }
}
