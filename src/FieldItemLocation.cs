/// <summary>
/// An immutable pair of grid coordinates, set once in the constructor.
/// </summary>
public class FieldItemLocation
{
    private int _x;
    private int _y;
    
    public FieldItemLocation(int x, int y)
    {
        _x = x;
        _y = y;
    }
    
    public int x
    {
        get { return _x; }
    }
    
    public int y
    {
        get { return _y; }
    }
}
