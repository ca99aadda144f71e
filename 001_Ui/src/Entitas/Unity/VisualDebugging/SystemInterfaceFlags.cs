/*
 * Bit flags for which system interfaces a system implements; for example IExecuteSystem |
 * IReactiveSystem is 4 + 32 = 36.
 */
using System;

namespace Entitas.Unity.VisualDebugging {
    [Flags]
    public enum SystemInterfaceFlags {
        None = 0,
        IInitializeSystem = 1 << 1,
        IExecuteSystem = 1 << 2,
        ICleanupSystem = 1 << 3,
        ITearDownSystem = 1 << 4,
        IReactiveSystem = 1 << 5,
    }
}
