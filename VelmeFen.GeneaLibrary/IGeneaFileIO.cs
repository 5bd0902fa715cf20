/*
 * Defines the contract for GENEA data files: open or create a file, read the device setup and data
 * pages by range or in sequence, write setup with extraction details and pages, then close it.
 */
using System;
using VelmeFen.DotNetLibrary;

namespace VelmeFen.GeneaLibrary
{
    public interface IGeneaFileIO : IDisposable
    {
        string FilePath { get; }

        IErrorLog ErrorLog { get; set; }

        bool IsOpen { get; }
        bool IsReading { get; }
        bool HasData { get; }
        int NumOfDataPages { get; }

        void OpenFile();
        void CreateFile(bool overwrite = true);

        void CloseFile();

        bool ReadDeviceSetup(GeneaDeviceSetup setupData);

        GeneaDataPage[] ReadData(int page, int numPages);
        GeneaDataPage ReadFirstData();
        GeneaDataPage ReadNextData();

        void WriteDeviceSetup(GeneaDeviceSetup setupData,
            string extractOperatorID, GeneaDateTime extractTime, string extractNotes);
  
        void WriteData(GeneaDataPage dataPage);
        void WriteData(GeneaDataPage[] dataPages);
    }
}
