using System;

namespace Assets.Scripts.Game.Deploy
{
    /// <summary>
    /// Resolves deploy strategies from unit deploy configurations, drawing at random with the given
    /// generator.
    /// </summary>
    public class DeployStrategyResolver : IDeployStrategyResolver
    {
        private readonly Random _random;
        private readonly UnitDeployConfigFactory _unitDeployConfigFactory;

        public DeployStrategyResolver(Random random, UnitDeployConfigFactory unitDeployConfigFactory)
        {
            _random = random;
            _unitDeployConfigFactory = unitDeployConfigFactory;
        }
    }
}
