/// <summary>
/// Marks component classes as belonging to the context named "Game".
/// </summary>
public sealed class GameAttribute : Entitas.CodeGenerator.Api.ContextAttribute {

    public GameAttribute() : base("Game") {
    }
}
