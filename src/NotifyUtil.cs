/*
 * Rewrites notification text by expanding inline markers that run from a start tag to the next
 * "[-]". Time markers become local time strings, and end-time markers are unwrapped while their
 * inner text is collected for the caller.
 */
using Object = UnityEngine.Object;

public class NotifyUtil
{

    /// <summary>
    /// Repeatedly replaces each "[time]...[-]" span with MyTimeUtil.GetLocalTime of its trimmed
    /// number, or removes the span if the number does not parse: "a[time] 42 [-]b" becomes "a" +
    /// GetLocalTime(42) + "b". The first "[time]" without a closing "[-]" stops the scan and is
    /// left in place.
    /// </summary>
    public static string ReplaceLocalTime(string content)
    {
        int index = -1;
        while ((index = content.IndexOf("[time]")) != -1) {
            int indexEnd = content.IndexOf("[-]", index);
            if (indexEnd != -1) {
                string contentFront = content.Substring(0, index);
                string contentBack = content.Substring(indexEnd + 3, content.Length - (indexEnd + 3));

                string timeText = content.Substring(index + 6, indexEnd - (index + 6));
                long timeValue = 0;
                bool canParse = long.TryParse(timeText.Trim(), out timeValue);
                if (canParse) {
                    content = contentFront + MyTimeUtil.GetLocalTime(timeValue) + contentBack;
                }
                else {
                    content = contentFront + contentBack;
                }
            }
            else {
                return content;
            }
        }

        return content;
    }

    //设置结束时间标记的内容列表
    public static string SetEndTimeFlagList(string content, BetterList<string> endTimeList)
    {
        // The list is cleared first so it holds only this content's markers, in order;
        // "x[end_time]99[-]y" returns "x99y" and the list ["99"].
        endTimeList.Clear();

        int index = -1;
        while ((index = content.IndexOf("[end_time]")) != -1) {
            int indexEnd = content.IndexOf("[-]", index);
            if (indexEnd != -1) {
                string contentFront = content.Substring(0, index);
                string contentBack = content.Substring(indexEnd + 3, content.Length - (indexEnd + 3));

                // Offset 10 is the length of "[end_time]".
                string endTimeStr = content.Substring(index + 10, indexEnd - (index + 10));
                endTimeList.Add(endTimeStr);

                content = contentFront + endTimeStr + contentBack;
            }
            else {
                return content;
            }
        }

        return content;
    }

}
