/*
 * Creates short-lived input-context entities that act as commands. Each power-up use or
 * extra-question choice gets a fresh entity carrying one flag or a slot number. Each entity is
 * marked isDestroying at creation, so it serves as a one-time signal. CreateDeltaTime builds the
 * entity whose DeltaTime component AgingSystem reacts to, and it is marked for destruction in the
 * same way.
 */
using DeterministicSimulation;
using JetBrains.Annotations;

namespace Extensions
{
    [UsedImplicitly]
    public static class InputContextExtensions
    {
        public static InputEntity UseBomb(this InputContext inputContext)
        {
            InputEntity usePowerUpInstruction = CreateTemporalEntity(inputContext);
            usePowerUpInstruction.isBombPowerUpUsed = true;
            return usePowerUpInstruction;
        }

        public static InputEntity UseQuestionTimeExtension(this InputContext inputContext)
        {
            InputEntity usePowerUpInstruction = CreateTemporalEntity(inputContext);
            usePowerUpInstruction.isExtendQuestionTimePowerUpUsed = true;
            return usePowerUpInstruction;
        }

        public static InputEntity UseSecondChance(this InputContext inputContext)
        {
            InputEntity usePowerUpInstruction = CreateTemporalEntity(inputContext);
            usePowerUpInstruction.isSecondChancePowerUpUsed = true;
            return usePowerUpInstruction;
        }

        public static InputEntity AcceptExtraQuestions(this InputContext inputContext)
        {
            InputEntity usePowerUpInstruction = CreateTemporalEntity(inputContext);
            usePowerUpInstruction.isAcceptExtraQuestions = true;
            return usePowerUpInstruction;
        }

        public static InputEntity RejectExtraQuestions(this InputContext inputContext)
        {
            InputEntity usePowerUpInstruction = CreateTemporalEntity(inputContext);
            usePowerUpInstruction.isRejectExtraQuestions = true;
            return usePowerUpInstruction;
        }

        public static InputEntity UsePowerUp(this InputContext inputContext, int slot)
        {
            InputEntity usePowerUpInstruction = CreateTemporalEntity(inputContext);
            // The slot selects which power-up to use. No range check is made here.
            usePowerUpInstruction.AddPowerUpUsed(slot);
            return usePowerUpInstruction;
        }

        /// <summary>
        /// Shared base for the command methods above. It is public, so other code can also build
        /// one-shot input entities with it.
        /// </summary>
        public static InputEntity CreateTemporalEntity(this InputContext inputContext)
        {
            InputEntity createTemporalEntity = inputContext.CreateEntity();
            createTemporalEntity.isDestroying = true;
            return createTemporalEntity;   
        }

        public static InputEntity CreateDeltaTime(this InputContext context, fint deltaTime)
        {
            var entity = context.CreateEntity();
            // Adding DeltaTime is what fires AgingSystem's collector, which then ages every entity
            // with an Age by this amount.
            entity.AddDeltaTime(deltaTime);
            entity.isDestroying = true;
            return entity;
        }
    }
}
