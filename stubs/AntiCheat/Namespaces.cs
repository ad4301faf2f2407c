// Stand-in for the anti-cheat package's namespaces that the scripts only name in using lines.
namespace CodeStage.AntiCheat.Storage
{
    // Empty placeholder: a namespace needs a type to exist.
    internal class StoragePlaceholder
    {
    }
}

namespace CodeStage.AntiCheat.Examples
{
    // Empty placeholder: a namespace needs a type to exist.
    internal class ExamplesPlaceholder
    {
    }
}
