/// <summary>
/// A serializable, mutable pair of ints. zero and Clone return new instances, Equals compares both
/// fields, and + appends the pair to a string as "(x,y)".
/// </summary>
[System.Serializable]
public class IVector2 {

	public int x;
	public int y;
	
	public IVector2(int x, int y){
		
		this.x = x;
		this.y = y;
		
	}
	
	public IVector2(){
		
		x = 0;
		y = 0;
		
	}
	
	public static IVector2 zero {
		get {
			return new IVector2(0, 0);
		}
	}
	
	public IVector2 Clone(){
		return new IVector2(x, y);	
	}

	public bool Equals(IVector2 iv){
		return (x == iv.x) && (y == iv.y);	
	}
	
	public static string operator +(string s, IVector2 v)
	{
		return (s + "(" + v.x + "," + v.y + ")");
	}
}
