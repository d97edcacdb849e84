/*
 * Menu data: each MenuItem gives a link's text, action and controller, and MenuViewModel lists the
 * items in order.
 */
using System.Collections.Generic;

namespace RenderAction.ViewModels
{
    public class MenuItem
    {
        public string LinkText { get; set; }
        public string ActionName { get; set; }
        public string ControllerName { get; set; }
    }

    public class MenuViewModel
    {
        private IList<MenuItem> _menuItems;

        public MenuViewModel()
        {
             // Starts with an empty list so callers can call Add at once.
             this.MenuItems = new List<MenuItem>();
        }
        
        public IList<MenuItem> MenuItems
        {
            get { return _menuItems; }
            set { _menuItems = value; }
        }
    }
}
