// Stand-in for the Spine runtime (Spine): src/ only has `using Spine;` and calls nothing, so the namespace holds no public type.
namespace Spine { internal static class NamespacePlaceholder { } }
