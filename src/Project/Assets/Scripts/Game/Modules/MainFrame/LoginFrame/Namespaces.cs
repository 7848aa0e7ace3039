// QuickSDK, SDK_Audit: imported by LoginMainCtr, which uses no type from them (its SDK calls go through the global QuickSDKMgr).
// Declared so that the using directives resolve.
namespace QuickSDK { }
namespace SDK_Audit { }
