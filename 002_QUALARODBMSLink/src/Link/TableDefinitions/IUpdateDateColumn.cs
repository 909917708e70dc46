/*
 * Exposes a DateTime update-date column's name, plus a typed getter and setter.
 */
using System;

namespace QUALARO.DBMS.Link.TableDefinitions;

public interface IUpdateDateColumn
{
    string GetUpdateDateColumn();

    DateTime GetUpdateDate();

    void SetUpdateDate(DateTime updateDate);
}
