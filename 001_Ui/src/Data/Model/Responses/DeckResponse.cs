/*
 * Serializable response type with no fields, so it carries no data.
 */
using System;

namespace Data.Model.Responses
{
    [Serializable]
    public class DeckResponse
    {
    }
}
