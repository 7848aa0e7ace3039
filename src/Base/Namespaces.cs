// QT, QT.Res, QT.Download: imported by SDKHandler, which uses no type from them. Declared so that the using directives resolve.
namespace QT.Res { }
namespace QT.Download { }
