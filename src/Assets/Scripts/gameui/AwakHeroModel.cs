/*
 * Carries the hero being awakened from the opener to the view.
 */
using Message;

public class AwakHeroModel
{
	public Message.Hero awakHeroInfo;
}
