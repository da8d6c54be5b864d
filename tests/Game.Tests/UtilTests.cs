/*
 * Unit tests that pin the exact text the string, notify and vector helpers produce. Each checks
 * fixed inputs against their expected output, and the tests share no state.
 */
using System;
using UnityEngine;
using Xunit;

public class UtilTests : EngineTest
{
    [Fact]
    public void StringUtilFormatsTimes()
    {
        // 90061000 ms is 90061 s. That is one day of 86400 s plus 3661 s, which is 1 h 1 min 1 s.
        Assert.Equal("1d 01:01:01", StringUtil.GetTimeWithColonFormat(90061000).ToString());
        // 605999 ms gives 10 min 5 s, because the trailing 999 ms is dropped rather than rounded
        // up.
        Assert.Equal("00:10:05", StringUtil.GetTimeWithColonFormat(605999).ToString());
        // A negative span clamps to zero.
        Assert.Equal("00:00:00", StringUtil.GetTimeWithColonFormat(-5000).ToString());
    }

    [Fact]
    public void StringUtilFormatsNumbers()
    {
        Assert.Equal("999", StringUtil.GetNumberWithKMB(999));
        // 1.999 thousand shows as 1.99K, so the fraction is cut to two places, not rounded.
        Assert.Equal("1.99K", StringUtil.GetNumberWithKMB(1999));
        // Trailing zeros in the fraction are trimmed.
        Assert.Equal("1.2K", StringUtil.GetNumberWithKMB(1200));
        Assert.Equal("-2M", StringUtil.GetNumberWithKMB(-2000000));
        // B is the largest suffix, so a trillion shows as 1000B.
        Assert.Equal("1000B", StringUtil.GetNumberWithKMB(1000000000000));
        Assert.Equal("-1,234,567", StringUtil.GetNumberWithComma(-1234567).ToString());
        Assert.Equal("123,456", StringUtil.GetNumberWithComma(123456).ToString());
        Assert.Equal("+0", StringUtil.GetSignNum(0L));
    }

    [Fact]
    public void StringUtilFormatsProgress()
    {
        Assert.Equal("3/10", StringUtil.GetNumProgress(3, 10));
        // The unit follows the total. A 1536 KiB total makes both figures MB, while a 512 KiB
        // total keeps KB, each with one decimal.
        Assert.Equal("Downloading: 0.5/1.5MB", StringUtil.GetDlPrgrsDesc(512 * 1024, 1536 * 1024));
        Assert.Equal("Downloading: 100.0/512.0KB", StringUtil.GetDlPrgrsDesc(100 * 1024, 512 * 1024));
        Assert.Equal("2.0KB", StringUtil.GetDlSizeDesc(2048));
        Assert.Equal("wait...", StringUtil.GetDotProgressText(-1, "wait"));
    }

    [Fact]
    public void NotifyUtilReplacesTimeTags()
    {
        string local = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(1535522181000)
            .ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss");
        // A millisecond epoch between the tags becomes local time, while a non-numeric value is
        // removed together with its tags.
        Assert.Equal("a " + local + " b c", NotifyUtil.ReplaceLocalTime("a [time]1535522181000[-] b[time]x[-] c"));
        // Without the closing tag the text is left as it is.
        Assert.Equal("a [time]12", NotifyUtil.ReplaceLocalTime("a [time]12"));
    }

    [Fact]
    public void NotifyUtilCollectsEndTimes()
    {
        BetterList<string> ends = new BetterList<string>();
        ends.Add("old");
        // The list is emptied first, so "old" is gone. Each tagged value is then appended in order
        // while its tags are stripped from the text.
        string text = NotifyUtil.SetEndTimeFlagList("A [end_time]100[-] B [end_time]200[-] C", ends);
        Assert.Equal("A 100 B 200 C", text);
        Assert.Equal(2, ends.size);
        Assert.Equal("100", ends[0]);
        Assert.Equal("200", ends[1]);
    }

    [Fact]
    public void VectorUtilComparesVectors()
    {
        Vector3 a = new Vector3(10, 0, 0);
        // Per-axis gaps of 0.005 and 0.01 count as similar, while 0.2 or 0.02 on one axis do not.
        Assert.True(VectorUtil.isSimilar(a, new Vector3(10.005f, 0.01f, 0)));
        Assert.False(VectorUtil.isSimilar(a, new Vector3(10, 0.2f, 0)));
        Assert.False(VectorUtil.isSimilar(a, new Vector3(10.02f, 0, 0)));
        // 3.0000001f rounds to 3.0f in single precision, so these vectors are equal, but the
        // Vector2 gap of 0.001 is not.
        Assert.True(VectorUtil.CheckVectorSame(new Vector3(1, 2, 3), new Vector3(1, 2, 3.0000001f)));
        Assert.False(VectorUtil.CheckVectorSame(new Vector2(1, 2), new Vector2(1, 2.001f)));
    }
}
