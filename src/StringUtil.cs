/*
 * Formats numbers, countdowns, byte sizes and progress text for display. Most methods clear and
 * reuse one static StringBuilder. Two methods return that builder itself, so its text is
 * overwritten by the next call to any method here and must be read first. Times come in as
 * milliseconds, sizes as bytes in 1024 steps, and the K/M/B shortener truncates rather than
 * rounds.
 */
using System.Text;

public class StringUtil {
    public const long SECONDS_IN_DAY = 86400;
    public const long SECONDS_IN_HOURS = 3600;
    public const long SECONDS_IN_MINUTE = 60;

    /// <summary>
    /// Decimal steps for the K, M and B suffixes; number_k also turns milliseconds into seconds.
    /// </summary>
    private const long number_k = 1000;
    private const long number_m = 1000000;
    private const long number_b = 1000000000;

    /// <summary>
    /// Shared by the formatting methods; each clears it by setting Length to 0 before appending.
    /// </summary>
    static StringBuilder tmpStringBuilder = new StringBuilder();
    /// <summary>
    /// Digit buffer for GetNumberWithComma, cleared at the start of each call.
    /// </summary>
    static BetterList<long> longAry = new BetterList<long>();

    /// <summary>
    /// 倒计时专用 ——> 显示到秒
    /// 
    /// format: 
    /// d hh:mm:ss
    /// hh:mm:ss
    /// </summary>
    /// <returns>The time with colon format.</returns>
    /// <param name="remainsMilSec">Remains mil sec.</param>
    public static StringBuilder GetTimeWithColonFormat(long remainsMilSec) {
        // Negative remaining time shows as 00:00:00.
        if (remainsMilSec < 0) {
            remainsMilSec = 0;
        }

        // Integer division drops the milliseconds, so 1999 ms shows as one second.
        remainsMilSec /= number_k;

        // Days, hours, minutes and seconds are taken off largest first, so hours stay below 24;
        // 90061000 ms gives 1 day, 1 hour, 1 minute, 1 second, printed as 1d 01:01:01.
        int day = (int) (remainsMilSec / SECONDS_IN_DAY);
        remainsMilSec -= day * SECONDS_IN_DAY;

        int hours = (int) (remainsMilSec / SECONDS_IN_HOURS);
        remainsMilSec -= hours * SECONDS_IN_HOURS;

        int minutes = (int) (remainsMilSec / SECONDS_IN_MINUTE);
        remainsMilSec -= minutes * SECONDS_IN_MINUTE;

        int second = (int) remainsMilSec;

        tmpStringBuilder.Length = 0;

        // The day part is written only when nonzero, so 3725000 ms prints 01:02:05; each field is
        // zero-padded to two digits by hand.
        if (day != 0) {
            tmpStringBuilder.Append(day).Append("d ");

            //format:  d hh:mm:ss
            if (hours >= 10) {
                tmpStringBuilder.Append(hours);
            } else {
                tmpStringBuilder.Append('0').Append(hours);
            }

            if (minutes >= 10) {
                tmpStringBuilder.Append(':').Append(minutes);
            } else {
                tmpStringBuilder.Append(":0").Append(minutes);
            }

            if (second >= 10) {
                tmpStringBuilder.Append(':').Append(second);
            } else {
                tmpStringBuilder.Append(":0").Append(second);
            }
        } else {
            //format: hh:mm:ss
            if (hours >= 10) {
                tmpStringBuilder.Append(hours);
            } else {
                tmpStringBuilder.Append('0').Append(hours);
            }

            if (minutes >= 10) {
                tmpStringBuilder.Append(':').Append(minutes);
            } else {
                tmpStringBuilder.Append(":0").Append(minutes);
            }

            if (second >= 10) {
                tmpStringBuilder.Append(':').Append(second);
            } else {
                tmpStringBuilder.Append(":0").Append(second);
            }
        }

        return tmpStringBuilder;
    }

    /// <summary>
    /// 返回>=小时的时间格式，时间 <=3600s，都显示 [1小时]
    /// 
    /// 3600s－1小时
    /// </summary>
    /// <returns>The less than hour.</returns>
    /// <param name="seconds">Seconds.</param>
    public static string GetLessThanHour(long seconds) {
        // Rounds up to whole hours: 3601 s gives (3601 + 3599) / 3600 = 2 and uses the plural key,
        // while anything up to 3600 s, including zero or negative, shows one hour.
        long hours = (seconds + SECONDS_IN_HOURS - 1) / SECONDS_IN_HOURS;
        if (hours > 1) {
            return I18NUtil.GetValue("x_hours", hours);
        } else {
            return I18NUtil.GetValue("x_hour", 1);
        }
    }

    /// <summary>
    /// number<1000 直接返回数字
    /// number>=1000 返回数字加K    1000    ->  1K
    /// number>=1000000 返回数字加M  10000000 - >  10M
    /// number>=1000000000 返回数字加B  1000000000000 -> 1000B
    /// 
    /// 最多允许2位小数    1250   ->  1.25K
    /// 不允许全是0的小数 1000  ->  1K
    /// </summary>
    /// <returns>The number with K M B.</returns>
    /// <param name="number">Number.</param>
    public static string GetNumberWithKMB(long number) {
        tmpStringBuilder.Length = 0;

        // Zero returns early; negatives get a leading minus and are then formatted by magnitude.
        if (number == 0) {
            return tmpStringBuilder.Append(0).ToString();
        } else if (number < 0) {
            tmpStringBuilder.Append('-');
            number = -number;
        }

        long k = 0;
        string kStr = null;

        // Picks the largest unit not above the number; B is the top unit, so larger values just
        // grow the integer part, as in 1000B.
        if (number >= number_b) {
            k = number_b;
            kStr = "B";
        } else if (number >= number_m) {
            k = number_m;
            kStr = "M";
        } else if (number >= number_k) {
            k = number_k;
            kStr = "K";
        } else {
            return tmpStringBuilder.Append(number).ToString();
        }

        // Exact multiples print with no decimals.
        if (number % k == 0) {
            tmpStringBuilder.Append(number / k).Append(kStr);
        } else {
            // Keeps two decimals by truncation: 1250 gives tmp 125, dec1 2, dec2 5, so 1.25K; 1999
            // gives 1.99K, and 1005 gives tmp 100 and prints 1K.
            long tmp = number * 100 / k;
            long dec1 = tmp / 10 % 10;
            long dec2 = tmp % 10;
            // Trailing zero decimals are dropped, but a zero first decimal stays before a nonzero
            // second, so 1200 prints 1.2K and 1050 prints 1.05K.
            if (dec2 == 0) {
                if (dec1 == 0) {
                    tmpStringBuilder.Append(number / k).Append(kStr);
                } else {
                    tmpStringBuilder.Append(number / k).Append('.').Append(dec1).Append(kStr);
                }
            } else {
                tmpStringBuilder.Append(number / k).Append('.').Append(dec1).Append(dec2).Append(kStr);
            }
        }

        return tmpStringBuilder.ToString();
    }

    public static string GetNumProgress(long a, long b) {
        tmpStringBuilder.Length = 0;

        return tmpStringBuilder.Append(a).Append('/').Append(b).ToString();
    }

    public static string GetSignNum(float num) {
        tmpStringBuilder.Length = 0;

        // Zero counts as non-negative and gets a plus sign; negatives already carry their minus.
        if (num >= 0) {
            return tmpStringBuilder.Append('+').Append(num).ToString();
        } else {
            return tmpStringBuilder.Append(num).ToString();
        }
    }

    public static string GetSignNum(long num) {
        tmpStringBuilder.Length = 0;

        if (num >= 0) {
            return tmpStringBuilder.Append('+').Append(num).ToString();
        } else {
            return tmpStringBuilder.Append(num).ToString();
        }
    }

    /// <summary>
    /// Gets the number with comma.
    /// </summary>
    /// <returns>The number with comma.</returns>
    /// <param name="number">Number.</param>
    public static StringBuilder GetNumberWithComma(long number) {
        longAry.Clear();

        tmpStringBuilder.Length = 0;

        // Values strictly between -1000 and 1000 need no separators.
        if (number < number_k && number > -number_k) {
            return tmpStringBuilder.Append(number);
        } else {
            if (number < 0) {
                number = 0 - number;
                tmpStringBuilder.Append('-');
            }

            int loopCount = 0;
            // Collects digits least significant first, adding a -1 marker after every three digits
            // while more remain; a digit is never -1, so the marker is unambiguous. 1234567 yields
            // 7,6,5,-1,4,3,2,-1,1.
            while (number != 0) {
                longAry.Add(number % 10);
                number = number / 10;
                ++loopCount;

                if (loopCount >= 3) {
                    loopCount = 0;
                    if (number != 0) {
                        longAry.Add(-1);
                    }
                }
            }

            // Reading the list backwards restores digit order, giving 1,234,567.
            for (int i = longAry.size - 1; i >= 0; --i) {
                long tmpNum = longAry[i];
                if (tmpNum == -1) {
                    tmpStringBuilder.Append(',');
                } else {
                    tmpStringBuilder.Append(tmpNum);
                }
            }
        }

        return tmpStringBuilder;
    }

    /// <summary>
    /// Gets the download prgrs desc.
    /// </summary>
    /// <returns>The download prgrs desc.</returns>
    /// <param name="alreadyDlRsSize">Already dl rs size.</param>
    /// <param name="toBeDlRsTotalSize">To be dl rs total size.</param>
    public static string GetDlPrgrsDesc(long alreadyDlRsSize, long toBeDlRsTotalSize) {
        // The unit comes from the total alone, and the downloaded amount uses the same unit;
        // 256000 of 512000 bytes gives Downloading: 250.0/500.0KB.
        float kb = toBeDlRsTotalSize / 1024f;
        float mb = kb / 1024;

        float printDone, printTotal;
        string danwei;
        if (mb < 1) {
            danwei = "KB";
            printDone = alreadyDlRsSize / 1024f;
            printTotal = kb;
        } else {
            danwei = "MB";
            printDone = alreadyDlRsSize / 1024f / 1024;
            printTotal = mb;
        }

        string downloadTipDesc = string.Format("Downloading: {0:F1}/{1:f1}{2}", printDone, printTotal, danwei);
        return downloadTipDesc;
    }

    /// <summary>
    /// Gets the dl size desc.
    /// </summary>
    /// <returns>The dl size desc.</returns>
    /// <param name="size">Size.</param>
    public static string GetDlSizeDesc(long size) {
        // Below 1048576 bytes the size shows in KB, so 1048575 prints 1024.0KB and 1048576 prints
        // 1.0MB.
        float kb = size / 1024f;
        float mb = kb / 1024f;

        if (mb < 1) {
            return string.Format("{0:F1}KB", kb);
        } else {
            return string.Format("{0:F1}MB", mb);
        }
    }

    /// <summary>
    /// Gets the dot progress text.
    /// </summary>
    /// <returns>The dot progress text.</returns>
    /// <param name="flag">Flag.</param>
    /// <param name="pre">Pre.</param>
    public static string GetDotProgressText(int flag, string pre) {
        // Flags 0 to 2 add one to three dots; any other value, including negatives, adds three.
        switch (flag) {
        case 0:
            return pre + ".";
        case 1:
            return pre + "..";
        case 2:
            return pre + "...";
        default:
            return pre + "...";
        }
    }
}
