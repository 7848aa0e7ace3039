/*
 * Holds the help view, which HelpView assigns when it finishes loading.
 */
using Message;

public class HelpViewCtr : Controller<HelpViewCtr>
{
	public HelpView view;
}
