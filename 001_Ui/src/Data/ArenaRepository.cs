/*
 * An in-memory store of arenas, keyed by code. Storing a list stores each arena in turn, and a
 * code that is already present throws InvalidOperationException. Empty clears the store so the
 * same codes can be stored again. GetAll returns the dictionary's live value collection.
 */
using System;
using System.Collections.Generic;
using Domain.Model;
using Domain.Repository;
using Assets.Scripts.Utils;
using Assets.Scripts.Domain.Model;
using Assets.Scripts.Domain.Repository;

namespace Data {
	public class ArenaRepository : IArenaRepository {

		private readonly Dictionary<string, Arena> _arenas;

		public ArenaRepository () {
			_arenas = new Dictionary<string, Arena> ();
		}

		public IEnumerable<Arena> GetAll () {
			return _arenas.Values;
		}

		public void Store (IList<Arena> arenas) {
			arenas.ForEach (Store);
		}

		public void Store (Arena arena) {
			SetArena (arena.Code, arena);
		}

		private void SetArena (String code, Arena arena) {
			if (_arenas.ContainsKey (code)) {
				throw new InvalidOperationException (String.Format ("Arena with code {0} already exists", code));
			}
			_arenas[code] = arena;
		}

		public void Empty() {
			_arenas.Clear();
		}
	}
}
