/*
 * Declares an empty internal class with no state or behaviour.
 */
using BrameVel.Spider;
using BrameVel.Spider.DB.Entities;
using BrameVel.WinFormGui.ObjectModel;

namespace BrameVel.WinFormGui.Forms
{
	internal class ExpressionNameChooser
	{
	}
}
