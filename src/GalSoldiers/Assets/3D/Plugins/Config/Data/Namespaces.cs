// Namespaces that files of the game import with `using` but that hold none of the types those files use:
// Data.IO (output_Data/Beans_Ex), Data.Enums (BuildingTree views), Data.Types (BuildingInfo), Data.ClientBean (DecomposeSkillView),
// DataConfig (TaskCtr, SoldierMianModel). Declared so that the using directives resolve.
namespace Data.IO { }
namespace Data.Enums { }
namespace Data.Types { }
namespace Data.ClientBean { }
namespace DataConfig { }
