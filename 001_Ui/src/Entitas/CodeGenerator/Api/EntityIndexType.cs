/*
 * Lists the two entity index kinds: a plain index and a primary index.
 */
namespace Entitas.CodeGenerator.Api {

    public enum EntityIndexType {
        EntityIndex,
        PrimaryEntityIndex
    }
}
