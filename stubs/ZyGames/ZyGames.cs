// Stand-in for the Scut game framework (ZyGames.Framework.*): src/ only has using lines for these namespaces and calls nothing.
namespace ZyGames.Framework.Common { internal static class NamespacePlaceholder { } }
namespace ZyGames.Framework.Event { internal static class NamespacePlaceholder { } }
namespace ZyGames.Framework.Game.Component { internal static class NamespacePlaceholder { } }
namespace ZyGames.Framework.Game.Component.UIInterface { internal static class NamespacePlaceholder { } }
namespace ZyGames.Framework.Game.Lang { internal static class NamespacePlaceholder { } }
namespace ZyGames.Framework.Model { internal static class NamespacePlaceholder { } }
