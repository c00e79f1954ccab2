/*
 * The outcome a file panel broadcasts; canceled starts true and filename starts empty.
 */
using System;

public class FileDialogResult
{
    public bool canceled = true;
    public string filename = String.Empty;
    public int seqnum;
}
