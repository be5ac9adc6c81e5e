/// <summary>
/// A skill object that is handed its damage when it is made.
/// </summary>
public interface IGetDamages
{
	void GetDame(float dame);
}
