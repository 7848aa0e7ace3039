// Namespaces that files of the game import with `using` but that hold none of the types those files use:
// GuildWar (CommentService), Core (EnvironmentService, GMService), DataTable (EnvironmentService), detail (BlackListView),
// Om and Cross (UnionPowerCtr), PelriZo (UnionMarkCtr), NewResourceSolution (RankCellComp, map components in Scripts/component).
// Declared so that the using directives resolve.
namespace GuildWar { }
namespace Core { }
namespace DataTable { }
namespace detail { }
namespace Om { }
namespace Cross { }
namespace PelriZo { }
namespace NewResourceSolution { }
