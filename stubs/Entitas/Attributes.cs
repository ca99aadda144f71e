// Stand-in for Entitas: the code generator's attributes; at run time only PostConstructor is read (by Contexts).
using System;

namespace Entitas.CodeGenerator {
    [AttributeUsage(AttributeTargets.Method)]
    public class PostConstructorAttribute : Attribute {}
}

namespace Entitas.CodeGenerator.Api {
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Struct, AllowMultiple = true)]
    public class ContextAttribute : Attribute {
        public readonly string contextName;
        public ContextAttribute(string contextName) { this.contextName = contextName; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Struct)]
    public class UniqueAttribute : Attribute {}

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Struct)]
    public class FlagPrefixAttribute : Attribute {
        public readonly string prefix;
        public FlagPrefixAttribute(string prefix) { this.prefix = prefix; }
    }

    /// The component keeps its index in the lookup but gets no generated accessors.
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Struct)]
    public class DontGenerateAttribute : Attribute {
        public readonly bool generateIndex;
        public DontGenerateAttribute(bool generateIndex = true) { this.generateIndex = generateIndex; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public abstract class AbstractEntityIndexAttribute : Attribute {
        public readonly EntityIndexType entityIndexType;
        protected AbstractEntityIndexAttribute(EntityIndexType entityIndexType) { this.entityIndexType = entityIndexType; }
    }

    public class EntityIndexAttribute : AbstractEntityIndexAttribute {
        public EntityIndexAttribute() : base(EntityIndexType.EntityIndex) {}
    }

    public class PrimaryEntityIndexAttribute : AbstractEntityIndexAttribute {
        public PrimaryEntityIndexAttribute() : base(EntityIndexType.PrimaryEntityIndex) {}
    }
}
