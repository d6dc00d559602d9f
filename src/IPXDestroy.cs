/// <summary>
/// Generic contract for destroying a T object with an accompanying M argument.
/// </summary>
public interface IPXDestroy<T,M>
{
   void Destroy(T o,M m);
}
