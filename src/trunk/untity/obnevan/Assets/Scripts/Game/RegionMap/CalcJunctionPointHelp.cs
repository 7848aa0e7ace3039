// Namespace that MarchPathMgr imports (`using CalcJunctionPointHelp;`); none of its members is used by the code.
namespace CalcJunctionPointHelp
{
}
