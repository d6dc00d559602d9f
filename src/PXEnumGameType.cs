/// <summary>
/// 游戏类型: the games whose resources are downloaded and loaded by name.
/// </summary>
public enum PXEnumGameType
{
    MainGame
}
