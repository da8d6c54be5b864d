/// <summary>
/// Maps a tournament grade to display data. GetGradeText looks up the grade's config and returns
/// the badge name for its sign-up badge condition. GetGradeSpriteName picks one of four fixed
/// sprite names and falls back to the grade-one sprite for any other value.
/// </summary>
public class TnmtInfoUtil
{
    public static string GetGradeText(int grade)
    {
        TnmtGradeCfgData cfgData = TnmtGradeCfgData.GetDataById(grade);
        return BadgeInfoUtil.GetBadgeName(cfgData.GetSignUpBadgeCondition());
    }

    public static string GetGradeSpriteName(int grade)
    {
        switch (grade)
        {
            case (int)TnmtGrade.One:
                return "tnmt_grade_one";
            case (int)TnmtGrade.Two:
                return "tnmt_grade_two";
            case (int)TnmtGrade.Three:
                return "tnmt_grade_three";
            case (int)TnmtGrade.Four:
                return "tnmt_grade_four";
            default:
                return "tnmt_grade_one";
        }
    }
}
