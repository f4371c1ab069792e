using System.Collections.Generic;
using Renvirel.Utils;
using Renvirel.Document;
using Renvirel.DirectoryStructure;
using CyvaNia;
using CyvaNia.Document.Address;
using iTextSharp.text.pdf;
using Renvirel.Processing;

namespace CyvaNia
{
    //A meghívandó metódusok listája.
    internal delegate void DoWorkDelegate();
    //Listát paraméterben váró metodus.
    internal delegate void DoWorkWithListDelegate(List<string> list);
}
