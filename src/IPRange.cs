/*
 * Holds IPv4 addresses as four numeric parts and ranges between two of them. ip_address parses a
 * dotted string and prints it back, while ip_range parses both ends, keeps a checked flag, and
 * derives strIpEnd, the end address cut down to the parts from the first one that differs from the
 * start.
 */
using System;

namespace OBDERENTool
{
    public class ip_address
    {
        public uint s1;
        public uint s2;
        public uint s3;
        public uint s4;

        public ip_address(uint s1, uint s2, uint s3, uint s4)
        {
            this.s1 = s1;
            this.s2 = s2;
            this.s3 = s3;
            this.s4 = s4;
        }

        /// <summary>
        /// Needs at least four dot-separated parts, else indexing the split throws; a non-numeric
        /// part makes Convert.ToUInt32 throw, and parts past the fourth are ignored.
        /// </summary>
        public ip_address(string ip_str)
        {

            string[] list = ip_str.Split('.');

            s1 = Convert.ToUInt32(list[0]);
            s2 = Convert.ToUInt32(list[1]);
            s3 = Convert.ToUInt32(list[2]);
            s4 = Convert.ToUInt32(list[3]);
        }

        public override string ToString()
        {
            return (s1.ToString() + "." + s2.ToString() + "." + s3.ToString() + "." + s4.ToString());
        }
    }

    public class ip_range
    {
        public ip_address ip_start;
        public ip_address ip_end;
        public string strIpEnd;
        public bool ip_range_checked;

        public ip_range(string str_ip_start, string str_ip_end, bool ip_range_checked)
        {
            ip_start = new ip_address(str_ip_start);
            ip_end = new ip_address(str_ip_end);
            this.ip_range_checked = ip_range_checked;
            if (ip_start.s1 != ip_end.s1)
            {
                strIpEnd = str_ip_end;
            }
            else
            {
                string[] list = str_ip_end.Split('.');
                if (ip_start.s2 != ip_end.s2)
                {

                    strIpEnd = list[1] + "." + list[2] + "." + list[3];
                }
                else
                {
                    if (ip_start.s3 != ip_end.s3)
                    {
                        strIpEnd = list[2] + "." + list[3];
                    }
                    else
                    {
                        strIpEnd = list[3];
                    }
                }
            }
        }

        public override string ToString()
        {
            return (ip_start.s1.ToString() + "." + ip_start.s2.ToString() + "." + ip_start.s3.ToString() + "." + ip_start.s4.ToString() +
                "~" + ip_end.s1.ToString() + "." + ip_end.s2.ToString() + "." + ip_end.s3.ToString() + "." + ip_end.s4.ToString());
        }
    }
}
