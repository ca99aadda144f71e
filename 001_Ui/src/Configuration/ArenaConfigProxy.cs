/*
 * Forwards every arena configuration query to the repository passed in at construction. Each call
 * goes through ResolveRepository, which keeps the choice of target in one place. It currently
 * returns that single repository, so results and exceptions are exactly those of the wrapped
 * repository.
 */
using Sound;

namespace Configuration {
	public class ArenaConfigProxy : IArenaConfigRepository {

		private readonly IArenaConfigRepository _normalConfigRepository;

		public ArenaConfigProxy(IArenaConfigRepository normalConfigRepository) {
			_normalConfigRepository = normalConfigRepository;
		}

		public string GetArenaAssetPathByCode(string code) {
			return ResolveRepository().GetArenaAssetPathByCode(code);
		}

		public string GetArenaThumbnailPathByCode(string code) {
			return ResolveRepository().GetArenaThumbnailPathByCode(code);
		}

		public string GetTitleLocalizationKeyByCode(string code) {
			return ResolveRepository().GetTitleLocalizationKeyByCode(code);
		}

		public SoundsId GetArenaMusicIdByCode(string code) {
			return ResolveRepository().GetArenaMusicIdByCode(code);
		}

		private IArenaConfigRepository ResolveRepository() {
			return _normalConfigRepository;
		}
	}
}
