/// <summary>
/// Generic contract exposing a readable and writable Source value of type T.
/// </summary>
public interface IPXSource<T>
{
    T Source
    {
        get;
        set;
    }

}
