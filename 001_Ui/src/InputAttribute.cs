/// <summary>
/// Marks component types as belonging to the Entitas context named "Input".
/// </summary>
public sealed class InputAttribute : Entitas.CodeGenerator.Api.ContextAttribute {

    public InputAttribute() : base("Input") {
    }
}
