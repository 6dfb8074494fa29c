/*
 * Builds the list of file-name patterns that ChildForm uses to gather the sibling images of an
 * opened file. GetExtList starts from fixed patterns for common formats and adds every extension
 * pattern that loaded image plug-ins report through GetSpiSupportedExtList. It then sorts the
 * combined list and drops duplicates.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.Collections;


namespace TetraViewer
{
    class Misc
    {
        #region Susieアーカイバ用のメソッド
        [DllImport("Susie_PlugIn_DLL.DLL")]
        private static extern int Spi_GetAllPlugInHandle(int[] spi_handle);

        [DllImport("Susie_PlugIn_DLL.DLL")]
        private static extern int Spi_GetPluginInfo(int handle, int n ,System.Text.StringBuilder buf,int buf_size);

        #endregion

        /// <summary>
        /// スライドショーの対応拡張子を返す。
        /// </summary>
        public string[] GetExtList()
        {
            // The fixed patterns are lower-case, like the plug-in patterns, which are lowered
            // below, so identical patterns from both sources compare equal.
            string[] extlist1 = {"*.jpg","*.jpeg","*.bmp","*.gif","*.png","*.tif","*.tiff" };
            string[] extlist2 = GetSpiSupportedExtList();

            ArrayList extlist = new ArrayList();
            extlist.AddRange(extlist1);
            extlist.AddRange(extlist2);
            // Sorting puts equal strings next to each other, so the loop below removes duplicates
            // by comparing each entry only with the last one kept; *.bmp reported by both sources,
            // for example, is kept once.
            extlist.Sort();

            string old_str="";
            ArrayList extd = new ArrayList();

            foreach (string ext in extlist)
            {
                if(old_str!=ext)
                {
                    extd.Add(ext);
                    old_str=ext;
                }
            }

            return (string[])extd.ToArray(typeof(string));
        }

        /// <summary>
        /// アーカイバ経由でサポートしている拡張子をチェックして、配列にして返す。
        /// </summary>
        /// <returns></returns>
        private string[] GetSpiSupportedExtList()
        {
            // Room for up to 256 plug-in handles; the call's return value is the count the loop
            // walks.
            int[] spi_plugin_list = new int[256];
            int spi_plugin_num = Spi_GetAllPlugInHandle(spi_plugin_list);

            ArrayList extlist = new ArrayList();

            for (int i = 0; i < spi_plugin_num; i++)
            {
                int n = 0;
                while (true)
                {
                    System.Text.StringBuilder filter = new System.Text.StringBuilder(256);

                    // Queries info indices 2, 4, 6 and so on for each plug-in until the call
                    // returns 0; each string is lowered and split on ';', so "*.PIC;*.PI2" becomes
                    // two patterns.
                    int ret = Spi_GetPluginInfo(spi_plugin_list[i], 2 * n + 2, filter, filter.Capacity);
                    if (ret == 0) break;

                    extlist.AddRange(filter.ToString().ToLower().Split(new char[] { ';' }));

                    n++;
                }
            }

            return (string[])extlist.ToArray(typeof(string));
        }
    }
}
