// Namespace that BattleReportInfoComponent imports (`using SLG.GameEngine;`) without using any member.
namespace SLG.GameEngine
{
}
