/*
 * Unique game component holding the category string of the question in play.
 */
using Entitas;
using Entitas.CodeGenerator.Api;

namespace Game.Question
{
	[Game, Unique]
	public class CurrentQuestionComponent : IComponent
	{
	    public string Category;
	}
}
