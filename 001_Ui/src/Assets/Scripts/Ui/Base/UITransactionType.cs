/*
 * Kinds of UI transaction: add, remove, or remove by tag.
 */
namespace Assets.Scripts.Ui.Base
{
    public enum UITransactionType
    {
        ADD,
        REMOVE,
        REMOVE_BY_TAG
    }
}
