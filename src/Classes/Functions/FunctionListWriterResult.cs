/*
 * Result type for function-list writes; it adds nothing to its base.
 */
namespace ElveBex.Classes.Functions
{
    using FileWriters;

    public class FunctionListWriterResult : NestedListWriterResult
    {
    }
}
