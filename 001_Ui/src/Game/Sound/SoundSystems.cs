/*
 * Plays and stops battle sounds through two managers kept apart: effects go through one, arena
 * music through the other. New Sound entities and triggered effects are gated on the game
 * context's MatchEnded. Stop orders silence only the effects manager, while the music manager
 * stops only when MatchEnded appears. Stopping effects therefore leaves music playing, and the
 * reverse.
 */
using System.Collections.Generic;
using Entitas;
using ISoundManager = global::Sound.ISoundManager;

namespace Game.Sound
{
    /// <summary>
    /// Plays the battle's sounds: one-shot sound entities, the sounds of fired effects, and the
    /// order to stop every sound. Once the match has ended only the sounds meant to outlive it
    /// play, and the arena music stops.
    /// </summary>
    public sealed class SoundSystems : Feature
    {
        /// <summary>
        /// Systems run in the order added, so a sound created in the same frame as a StopAllSounds
        /// order starts and is stopped at once.
        /// </summary>
        public SoundSystems(Contexts contexts, ISoundManager soundFxManager, ISoundManager musicManager) : base("Sound Systems")
        {
            Add(new PlaySoundSystem(contexts, soundFxManager));
            Add(new PlayTriggeredSoundSystem(contexts, soundFxManager));
            Add(new StopAllSoundsSystem(contexts, soundFxManager));
            Add(new StopMusicOnMatchEndedSystem(contexts, musicManager));
        }
    }

    /// <summary>
    /// Consumes one-shot Sound entities: each is played or skipped, then marked for destruction.
    /// </summary>
    public class PlaySoundSystem : ReactiveSystem<GameEntity>
    {
        private readonly GameContext _gameContext;
        private readonly ISoundManager _soundManager;

        public PlaySoundSystem(Contexts contexts, ISoundManager soundManager) : base(contexts.game)
        {
            _gameContext = contexts.game;
            _soundManager = soundManager;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.Sound.Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.hasSound;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            foreach (var sound in entities)
            {
                // After the match ends only sounds flagged shouldIgnoreMatchFinish play; either
                // way the entity is destroyed, so a skipped sound is dropped rather than queued.
                if (!_gameContext.hasMatchEnded || sound.shouldIgnoreMatchFinish) _soundManager.Play(sound.sound.Id);
                sound.isDestroying = true;
            }
        }
    }

    /// <summary>
    /// Plays an effect's sound when it becomes Triggered; the effect entity itself is left alone.
    /// </summary>
    public class PlayTriggeredSoundSystem : ReactiveSystem<GameEntity>
    {
        private readonly GameContext _gameContext;
        private readonly ISoundManager _soundManager;

        public PlayTriggeredSoundSystem(Contexts contexts, ISoundManager soundManager) : base(contexts.game)
        {
            _gameContext = contexts.game;
            _soundManager = soundManager;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.AllOf(GameMatcher.SoundTrigger, GameMatcher.Triggered).Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            // The match-ended check is made when the batch is filtered, so effects triggered after
            // the result are dropped rather than held.
            return entity.isTriggered && entity.hasSoundTrigger && !_gameContext.hasMatchEnded;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            entities.ForEach(effect => _soundManager.Play(effect.soundTrigger.Sound));
        }
    }

    public class StopAllSoundsSystem : ReactiveSystem<GameEntity>
    {
        private readonly ISoundManager _soundManager;

        public StopAllSoundsSystem(Contexts contexts, ISoundManager soundManager) : base(contexts.game)
        {
            _soundManager = soundManager;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.StopAllSounds.Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.isStopAllSounds;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            // One StopAll serves every order in the batch; each order entity is then marked for
            // destruction.
            _soundManager.StopAll();
            entities.ForEach(order => order.isDestroying = true);
        }
    }

    public class StopMusicOnMatchEndedSystem : ReactiveSystem<GameEntity>
    {
        private readonly ISoundManager _musicManager;

        public StopMusicOnMatchEndedSystem(Contexts contexts, ISoundManager musicManager) : base(contexts.game)
        {
            _musicManager = musicManager;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.MatchEnded.Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.hasMatchEnded;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            // Only the music manager stops; effects go on, so the post-match sounds
            // PlaySoundSystem lets through stay audible.
            _musicManager.StopAll();
        }
    }
}
