// Stand-in for sproto's generated types (SprotoType): src/ only has `using SprotoType;` and uses nothing, so the namespace holds no public type.
namespace SprotoType { internal static class NamespacePlaceholder { } }
