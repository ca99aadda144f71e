/*
 * Read-only list of sound configs, plus lookup by SoundsId.
 */
using Domain.Model;
using Sound;

namespace Domain.Repository
{
	public interface ISoundConfigRepository
	{
        System.Collections.ObjectModel.ReadOnlyCollection<SoundConfig> GetAll();
        SoundConfig Get(SoundsId soundId);
    }
}
