/// <summary>
/// Shop settings kept in the "shop" data file, loaded on first access to current or given defaults
/// when the load yields null; Save writes current back.
/// </summary>
public class ShopData
{
	private static ShopData _current;
	
	public bool showMenu = true;
	public int product_noads;
	
	public static ShopData current
	{
		get
		{
			if(_current == null) { Load(); }
			return _current;
		}
	}
	
	public static void Load()
	{
		_current = DataFile.LoadClass<ShopData>("shop") ?? new ShopData();
	}
	
	public static void Save()
	{
		DataFile.SaveClass("shop", current);
	}
}
