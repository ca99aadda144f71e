using Sound;

/// <summary>
/// Per-arena assets and texts, by arena code.
/// </summary>
public interface IArenaConfigRepository
{
    string GetArenaAssetPathByCode(string code);
    string GetArenaThumbnailPathByCode(string code);
    string GetTitleLocalizationKeyByCode(string code);
    SoundsId GetArenaMusicIdByCode(string code);
}
