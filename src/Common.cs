/// <summary>
/// Car numbers by name; CarMessageDisplay picks the drive icon with them.
/// </summary>
public class Common
{
	public enum E_CARNAME { Mc_Laren_F1, AUDI_A4L, Zhiyun_2 }
}
