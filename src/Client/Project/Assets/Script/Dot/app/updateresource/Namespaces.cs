// Data.DAO: imported by VersionListDownLoader, UpdateLoadingWindow and BattleReportInfoComponent, none of which uses a type from it.
// Declared so that the using directives resolve.
namespace Data.DAO { }
