/*
 * Adds a public list of events to InterfaceComponentBO.
 */
using System.Collections.Generic;

namespace Game.BO
{
    public class PanelBO : InterfaceComponentBO
    {
        public List<EventBO> lstEvents = new List<EventBO>();

        public PanelBO()
        {

        }

    }
}
