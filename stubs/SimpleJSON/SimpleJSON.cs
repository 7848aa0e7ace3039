// Stand-in for SimpleJSON (SimpleJSON): src/ only has `using SimpleJSON;` and calls nothing, so the namespace holds no public type.
namespace SimpleJSON { internal static class NamespacePlaceholder { } }
