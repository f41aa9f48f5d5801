using System;
using System.Windows.Forms;

namespace Infragistics.WebUI.Design
{
	/// <summary>
	/// Delegate used to handle the ClearButtonClicked event of the ExplorerBarChildEditor control.
	/// </summary>
	public delegate void ClearButtonClickedEventHandler(Object sender, ToolBarButtonClickEventArgs e);

	/// <summary>
	/// Delegate used to handle the RemoveButtonClicked event of the ExplorerBarChildEditor control.
	/// </summary>
	public delegate void RemoveButtonClickedEventHandler(Object sender, ToolBarButtonClickEventArgs e);
	
	/// <summary>
	/// Delegate used to handle the AddButtonClicked event of the ExplorerBarChildEditor control.
	/// </summary>
	public delegate void AddButtonClickedEventHandler(Object sender, ToolBarButtonClickEventArgs e);
	
	/// <summary>
	/// Delegate used to handle the MoveDownButtonClicked event of the ExplorerBarChildEditor control.
	/// </summary>
	public delegate void MoveDownButtonClickedEventHandler(Object sender, ToolBarButtonClickEventArgs e);
	
	/// <summary>
	/// Delegate used to handle the MoveUpButtonClicked event of the ExplorerBarChildEditor control.
	/// </summary>
	public delegate void MoveUpButtonClickedEventHandler(Object sender, ToolBarButtonClickEventArgs e);

	/// <summary>
	/// Delegate used to handle the ButtonDropDown event of the ExplorerBarChildEditor control.
	/// </summary>
	public delegate void ButtonDropDownEventHandler(Object sender, ToolBarButtonClickEventArgs e);
}
