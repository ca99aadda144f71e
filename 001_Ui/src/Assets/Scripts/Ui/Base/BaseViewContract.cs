/*
 * Base view contract: every view returns an IRxHttpResolution from GetUiResolution.
 */
using Utils.Subscriber;

namespace Assets.Scripts.Ui.Base
{
    public interface BaseViewContract
    {
        IRxHttpResolution GetUiResolution();
    }
}
