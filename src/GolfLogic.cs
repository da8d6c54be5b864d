/// <summary>
/// Velocity decelerations of the ball on each kind of ground.
/// </summary>
public class GolfLogic
{
	public static float qiu_dao_v_init_dec = 0.995f;
	public static float qiu_dao_v_dec_f = 0.001f;
	public static float chang_cao_qu_v_init_dec = 0.99f;
	public static float chang_cao_qu_v_dec_f = 0.001f;
	public static float sha_keng_v_dec_f = 0.8f;
	public static float guo_ling_bian_yuan_v_dec_f = 0.995f;
}
