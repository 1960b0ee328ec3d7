#region using directives

using System;

#endregion

namespace libCore.Forms.TreeViewEx {
	/// <summary>
	/// Defines the options available for advanced TreeNode searching.
	/// </summary>
	[Flags]
	public enum TreeNodeSearchMode {
		/// <summary>
		/// Values are distinct bits so options combine with bitwise OR. For example, OnlyOne |
		/// MatchCase = 10.
		/// </summary>
		OnlyWord = 1,
		/// <summary>
		/// Tells the TreeNode search method to return the first result instead of all.
		/// </summary>
		OnlyOne = 2,
		/// <summary>
		/// Search only nodes which have at least one child node.
		/// May not be combined with the <see cref="NodesWithoutChild"/> option.
		/// </summary>
		NodesHasChild = 16,
		/// <summary>
		/// Search only nodes which do not have a child node.
		/// May not be combined with the <see cref="NodesHasChild"/> option.
		/// </summary>
		NodesWithoutChild = 32,
		/// <summary>
		/// Examines the children collection of a node to be searched.
		/// </summary>
		SearchChild = 4,
		/// <summary>
		/// Compares strings with case sensitivity.
		/// </summary>
		MatchCase = 8,
		/// <summary>
		/// Finds the nodes, at any level, whose label is the searched text.
		/// </summary>
		SearchLabel = 64
	}
}
