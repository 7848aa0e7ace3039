// SingleGame.Model(.UnionMark), SingleGame.Resource.ABMgr/Download/Group, Snake.UILib.Frame: imported by CommonView, which uses no
// type from them. Declared so that the using directives resolve.
namespace SingleGame.Model.UnionMark { }
namespace SingleGame.Resource.ABMgr { }
namespace SingleGame.Resource.Download { }
namespace SingleGame.Resource.Group { }
namespace Snake.UILib.Frame { }
