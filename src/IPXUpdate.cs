/// <summary>
/// Minimal contract for anything exposing a parameterless Update method.
/// </summary>
public interface IPXUpdate
{
   void Update();
}
