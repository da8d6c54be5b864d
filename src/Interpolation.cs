/// <summary>
/// Easing curves: apply maps a progress of 0..1 to the eased 0..1.
/// </summary>
public abstract class Interpolation
{
	public static readonly Interpolation linear = new Linear();

	public abstract float apply(float a);

	class Linear : Interpolation
	{
		public override float apply(float a)
		{
			return a;
		}
	}
}
