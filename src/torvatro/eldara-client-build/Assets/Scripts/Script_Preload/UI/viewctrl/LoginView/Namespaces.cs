// com.test, MClient.Utility/Network/Common, Phy, Game.Common, Game.Pool: imported by LoginMainView, which uses no type from them.
// Declared so that the using directives resolve.
namespace com.test { }
namespace MClient.Utility { }
namespace MClient.Network { }
namespace MClient.Common { }
namespace Phy { }
namespace Game.Common { }
namespace Game.Pool { }
