/*
 * Contract for saving one ArrayList record and reading every stored record back.
 */
using System.Collections.Generic;
using System.Collections;

namespace InterfaceRegister
{
    public interface AbsRegister
    {
        bool WriteToFile(ArrayList record);
        List<ArrayList> ReadFile();
    }
}
