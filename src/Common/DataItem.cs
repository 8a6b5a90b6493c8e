/*
 * Pairs an integer value with a display name, plus an optional id and description. Each property
 * reads and writes its public field directly, so the field and the property always agree.
 */
using System;

namespace Com.DrasaRen.SensorOneSetSDI12.Common {
    public class DataItem {
        public int id;
        public int value;
        public String name;
        public String description;

        public int Id {
            set { id = value; }
            get { return id; }
        }
        public int Value {
            set { this.value = value; }
            get { return value; }
        }
        public String Name {
            set { name = value; }
            get { return name; }
        }
        public String Description {
            set { description = value; }
            get { return description; }
        }
    }
}
