/*
 * Keeps one shared list of communication controllers so they can all be stopped together. Callers
 * get the single instance from GetInstance, register controllers with AddCloseableWindow, and
 * later call StopAllCommController.
 */
using System.Collections.Generic;

namespace Com.DrasaRen.SensorOneSetSDI12.Common {
    /// <summary>
    /// CommPort管理器
    /// </summary>
    public class CommPortManager {
        /// <summary>
        /// Static, so every instance shares this list. Entries are never removed, and a controller
        /// added twice is stopped twice.
        /// </summary>
        private static List<ICommController> closeableWindows = new List<ICommController>();
        private static CommPortManager _Singleton = null;

        public static CommPortManager GetInstance() {
            if (_Singleton == null) {
                _Singleton = new CommPortManager();
            }
            return _Singleton;
        }

        public void AddCloseableWindow(ICommController commController) {
            closeableWindows.Add(commController);
        }

        public void StopAllCommController() {
            for (int i = 0; i < closeableWindows.Count; i++) {
                ICommController c = closeableWindows[i];
                c.Stop();
            }
        }

    }
}
