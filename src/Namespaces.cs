// Namespaces that first-commit files import (`using X;`) but from which they use nothing; declared so that those lines compile.
namespace BM { }                          // DraftSoldierCellCom
namespace GDGeek { }                      // MainInterfaceView
namespace SM { }                          // MainInterfaceView
namespace StringEx { }                    // DataModel, EventModel, HeroModel, TroopModel, UserModel
namespace SGF.Grid { }                    // TroopInfoGroup (also imports SGF)
namespace ZJJY { }                        // BaseWindowCell
namespace scm { }                         // DataMgr
namespace mygame.ui.extend { }            // InteriorView, HeishiComp
namespace TestClassLibrary { }            // DuilieListComponent
namespace Util { }                        // SoldierMianView, ObtainSkillExpView
namespace Fight { }                       // TemplateFactory
namespace UIExtensionsNamespace { }       // PaibingView
namespace com.game.module.fight.vo { }    // BuildingInterfaceView
namespace com.game.module.test { }        // BuildingInterfaceView
namespace ProtoDeclare { }                // MarchPathMgr
