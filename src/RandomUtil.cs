/// <summary>
/// One System.Random shared by every caller, created when the class is first used.
/// </summary>
public class RandomUtil {
	public static System.Random random = new System.Random();
}
