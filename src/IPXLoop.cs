/// <summary>
/// Contract pairing an Update method with register and unregister calls and an IsRegister flag.
/// </summary>
public interface IPXLoop
{
   void Register();
   void UnRegister();
   void Update();
   bool IsRegister {get;}
}
