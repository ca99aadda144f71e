/*
 * Safe area modes with explicit values, so stored integers stay stable if members are reordered.
 */
namespace Ui.Utils.SafeArea
{
    public enum SafeArea
    {
        /// <summary>
        /// Default is 0, the value an unset field of this enum gets.
        /// </summary>
        Default = 0,
        Custom = 1,
        IphoneX = 2
    }
}
