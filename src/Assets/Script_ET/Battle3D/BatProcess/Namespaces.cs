// Namespaces that battle files import (UnitEffect/UnitSkill: quabenix.evtdise, PreBattleData: LibraryEx) without using any member.
namespace quabenix.evtdise
{
}

namespace LibraryEx
{
}
