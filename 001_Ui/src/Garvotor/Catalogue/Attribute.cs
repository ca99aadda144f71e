/*
 * Base of the catalogue attribute types: it stores an optional lookup code and a link to a
 * next-level attribute, and leaves Accept abstract so each subclass routes a visitor to its own
 * Visit overload.
 */
using System;

namespace Garvotor.Catalogue
{
    public abstract class Attribute : IAttribute
    {
        private string _code;
        private IAttribute _nextLevel;
        
        /// <summary>
        /// Unset reads as empty, never null.
        /// </summary>
        public string Code { 
            get { return _code ?? String.Empty; }
            set { _code = value; } 
        }
        
        public bool HasCode()
        {
            return !string.IsNullOrEmpty(_code);
        }
        
        public IAttribute GetNextLevel()
        {
            return _nextLevel;
        }

        public void SetNextLevel(IAttribute nextLevel)
        {
            _nextLevel = nextLevel;
        }

        public bool HasNextLevel()
        {
            return _nextLevel != null;
        }

        public abstract TVisitResult Accept<TVisitResult>(IAttributeVisitor<TVisitResult> visitor);
    }
}
