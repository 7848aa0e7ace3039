// ZallaNex: imported by IQuickSDK, which uses no type from it. Declared so that the using directive resolves.
namespace ZallaNex { }
