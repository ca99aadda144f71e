/*
 * Serializable owned card with code, level and copy count.
 */
using System;
namespace Data.Model.Responses
{
    [Serializable]
    public class PlayerCardResponse
    {
        public string code;
        public int level;
        public int copies;
    }
}
