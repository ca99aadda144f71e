/*
 * Serializable boss definition with code, health, weakness text and attack flag.
 */
using System;

namespace Data.Model.Responses
{
    [Serializable]
    public class BossDefinitionResponse
    {
        public string code;
        public int health;
        public string weakness;
        public bool canAttack;   
    }
}
