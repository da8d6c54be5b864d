using System.Collections.Generic;
using com.golf.proto;

/// <summary>
/// Local copy of a mail whose state changes as it is read and claimed.
/// </summary>
public class MailItemLocal
{
	public long MailId;
	public int State;
	public string Title;
	public string Content;
	public IList<CCItem> AttachmentList;

	public MailItemLocal(CCMailItem ccMailItem)
	{
		MailId = ccMailItem.MailId;
		State = ccMailItem.State;
		Title = ccMailItem.Title;
		Content = ccMailItem.Content;
		AttachmentList = new List<CCItem>(ccMailItem.AttachmentList);
	}
}
