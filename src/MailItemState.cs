/// <summary>
/// State of a mail (CCMailItem.State), as Var.MAILS_STATE_*.
/// </summary>
public enum MailItemState
{
	NOT_READ = 0,
	READ = 1,
	RECVED = 2,
}
