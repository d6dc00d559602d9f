/// <summary>
/// 资源类型: each type has its own folder in a game's resources.
/// </summary>
public enum PXEnumResType
{
    Language,
    Sound
}
