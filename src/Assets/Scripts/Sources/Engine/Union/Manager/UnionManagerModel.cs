/*
 * Caches invite candidates until the manager view replaces this model on close.
 */
using Message;
using System.Collections.Generic;
public class UnionManagerModel
{
	public List<InviteUserItemInfo> inviteUserList;
}
