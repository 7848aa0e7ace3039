// HighspeedDownLoader: imported by BuildingCellComp, which uses no type from it. Declared so that the using directive resolves.
namespace HighspeedDownLoader { }
