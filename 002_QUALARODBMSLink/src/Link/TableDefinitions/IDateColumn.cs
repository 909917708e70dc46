/*
 * Exposes a DateTime date column's name, plus a typed getter and setter.
 */
using System;

namespace QUALARO.DBMS.Link.TableDefinitions;

public interface IDateColumn
{
    string GetDateColumn();

    DateTime GetDate();

    void SetDate(DateTime date);
}
