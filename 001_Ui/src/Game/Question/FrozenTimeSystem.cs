    /*
     * Counts down every FrozenTime component by each DeltaTime entity added to the input context.
     * The component is removed once its value reaches zero or below.
     */
    using Entitas;
    using DeterministicSimulation;
    
    namespace Game.Question
    {
        public class FrozenTimeSystem : ReactiveSystem<InputEntity>
        {
            private readonly IGroup<GameEntity> _frozenTimeGroup;

            public FrozenTimeSystem(Contexts contexts) : base(contexts.input)
            {
                _frozenTimeGroup = contexts.game.GetGroup(GameMatcher.FrozenTime);
            }

            protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
            {
                return context.CreateCollector(InputMatcher.DeltaTime.Added());
            }

            protected override bool Filter(InputEntity entity)
            {
                return entity.hasDeltaTime;
            }

            protected override void Execute(System.Collections.Generic.List<InputEntity> entities)
            {
                foreach (var inputEntity in entities)
                {
                    // Each delta entity in the batch subtracts once, so two deltas in one batch
                    // count down twice.
                    foreach (var frozenTimeEntity in _frozenTimeGroup.GetEntities())
                    {
                        frozenTimeEntity.ReplaceFrozenTime(frozenTimeEntity.frozenTime.Value - inputEntity.deltaTime.Value);
                        // Example: 0.5 left with a delta of 0.3 leaves 0.2. The next 0.3 gives
                        // -0.1, so the component is removed.
                        if (frozenTimeEntity.frozenTime.Value <= fint.zero)
                        {
                            frozenTimeEntity.RemoveFrozenTime();
                        }
                    }
                }
            }
        }
    }
