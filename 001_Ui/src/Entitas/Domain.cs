/*
 * Declares the minimal Entitas contracts used here: a set of contexts, named entity indexes that
 * can be switched on and off, groups with a count, and system interfaces for the initialize,
 * execute, reactive and teardown phases.
 */
namespace Entitas {
    public interface IContexts {
        IContext[] allContexts { get; }
    }
    
    public interface IEntityIndex {
        string name { get; }
        void Activate();
        void Deactivate();
    }
    
    public interface IExecuteSystem : ISystem {
        void Execute();
    }
    
    public interface IGroup {
        int count { get; }
        void RemoveAllEventHandlers();
    }

    public interface IInitializeSystem : ISystem {
        void Initialize();
    }

    /// <summary>
    /// A reactive system is also an execute system, so anything that runs execute systems also runs
    /// it.
    /// </summary>
    public interface IReactiveSystem : IExecuteSystem {
        void Activate();
        void Deactivate();
        void Clear();
    }

    public interface ITearDownSystem : ISystem {
        void TearDown();
    }
}
