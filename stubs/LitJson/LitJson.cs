// Stand-in for LitJson (LitJson): src/ only has `using LitJson;` and calls nothing, so the namespace holds no public type.
namespace LitJson { internal static class NamespacePlaceholder { } }
