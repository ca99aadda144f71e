/*
 * Supported language codes; the first value, en, is the enum's zero default.
 */
namespace Domain.Model {
	public enum Language {
        en,
        es,
        pt,
        fr,
        it,
        de,
        ca,
        cn,
        zh,
        da,
        el,
        fi,
        ja,
        ko,
        nb,
        nl,
        ru,
        sv,
        tr
	}
}
