/*
 * Declares the system columns shared by document header rows, each as a typed ValueColumn property
 * that an implementer backs with its own field, as WEBUSERSRow does. The short CreateTime and
 * UpdateTime columns sit beside their DateTime dates; in WEBUSERSRow they are derived as hour
 * times 100 plus minute. S_DocEntry is the integer column that WEBUSERSRow uses as its single
 * primary key.
 */
using System;

namespace QUALARO.DBMS.Link.TableDefinitions;

public interface IDocument
{
    ValueColumn<string> S_Canceled { get; set; }
    ValueColumn<DateTime> S_CreateDate { get; set; }
    ValueColumn<short> S_CreateTime { get; set; }
    ValueColumn<string> S_Creator { get; set; }
    ValueColumn<string> S_DataSource { get; set; }
    ValueColumn<int> S_DocEntry { get; set; }
    ValueColumn<int> S_DocNum { get; set; }
    ValueColumn<string> S_Handwrtten { get; set; }
    ValueColumn<short> S_Instance { get; set; }
    ValueColumn<int> S_LogInst { get; set; }
    ValueColumn<string> S_Object { get; set; }
    ValueColumn<int> S_Period { get; set; }
    ValueColumn<string> S_Remark { get; set; }
    ValueColumn<string> S_RequestStatus { get; set; }
    ValueColumn<int> S_Series { get; set; }
    ValueColumn<string> S_Status { get; set; }
    ValueColumn<string> S_Transfered { get; set; }
    ValueColumn<DateTime> S_UpdateDate { get; set; }
    ValueColumn<short> S_UpdateTime { get; set; }
    ValueColumn<int> S_UserSign { get; set; }
}
