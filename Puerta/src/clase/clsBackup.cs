/*
 * Generates two Windows batch scripts but runs neither. Each script dumps a PostgreSQL database
 * with pg_dump into a dated, compressed file, runs vacuum analyse through psql and purges old
 * dumps. datos and fotos write the same script and differ only in the script path and
 * DATABASE_NAME, so a change to one sequence normally needs the same change in the other.
 * File.CreateText replaces any script already at that path on every call.
 */
using System.IO;

namespace Puerta.clase
{
    class clsBackup
    {
        public void datos()
        {
            StreamWriter sw;
            sw = File.CreateText("C:\\OneAccess\\BackupCondo.bat");

            // Each text already ends in \r\n and WriteLine adds another newline, so the script
            // gets a blank line between commands, which cmd skips.
            sw.Write("\r\n");
            sw.WriteLine("");
            sw.WriteLine("@echo off\r\n"); //turn echo off
            sw.WriteLine("set DATABASE_NAME=datospk\r\n"); //database name
            sw.WriteLine("set POSTGRESQL_PATH=C:\\Archivos de Programa\\PostgreSQL\\9.4\r\n");
            sw.WriteLine("set VELBEFEN_DIR=C:\\OneA"); //main directory
            sw.WriteLine("set BACKUP_FOLDER=Backups\r\n"); //folder for the backup
            sw.WriteLine("set KEEP_FILES_FOR=60\r\n"); //delete all files older than x days.  x = 0 then disable this feature
            // %Time:~0,1% is the first character of the time; a one-digit hour can be padded with
            // a space, and the next line turns that space into 0.
            sw.WriteLine("set hours=%Time:~0,1%\r\n");
            sw.WriteLine("if (\"%hours%\") == (\" \") set hours=0\r\n");
            // Fields are cut by position from %Date% and %Time%. For a time of " 9:05:07.12",
            // hours becomes 0 and the pieces 9, 05 and 07 follow it, giving 090507. For a date
            // ending in AA/BB/CCCC this line gives CCCCBBAA.
            sw.WriteLine("set datestr=%Date:~-4,4%%Date:~-7,2%%Date:~-10,2%_%hours%%Time:~1,1%%Time:~3,2%%Time:~6,2%\r\n"); //some local convert as the dir command may vary depending on local
            sw.WriteLine("set sqltime=%Date:~-4,4%-%Date:~-7,2%-%Date:~-10,2% %hours%%Time:~1,1%:%Time:~3,2%:%Time:~6,2%\r\n"); //for database use
            // This pair reassigns datestr and sqltime with the two-digit fields swapped, so for a
            // date ending in AA/BB/CCCC the values that reach pg_dump and the echo lines are
            // CCCCAABB and CCCC-AA-BB.
            sw.WriteLine("set datestr=%Date:~-4,4%%Date:~-10,2%%Date:~-7,2%_%hours%%Time:~1,1%%Time:~3,2%%Time:~6,2%\r\n"); //some local convert as the dir command may vary depending on local
            sw.WriteLine("set sqltime=%Date:~-4,4%-%Date:~-10,2%-%Date:~-7,2% %hours%%Time:~1,1%:%Time:~3,2%:%Time:~6,2%\r\n"); //for database use

            sw.WriteLine("set BACKUP_PATH=%VELBEFEN_DIR%\\%BACKUP_FOLDER%\r\n");
            // The dump name embeds datestr, and the later dir, find and purge lines rebuild the
            // same name, so they must stay in step. -F c selects the custom archive format and -Z
            // 9 its compression level.
            sw.WriteLine("\"%POSTGRESQL_PATH%\\bin\\pg_dump.exe\" -U postgres -v -F c -Z 9 %DATABASE_NAME% > \"%BACKUP_PATH%\\%DATABASE_NAME%_TM_%datestr%.backup\"\r\n"); //run the database export, compress at level 9
            sw.WriteLine("echo Backup completed.  Compressed database is located at %BACKUP_PATH%\\%DATABASE_NAME%_TM_%datestr%.backup\r\n");

            // The listing line of the new dump goes to temp.txt in the current directory. The for
            // /F on the next line keeps the fourth space-separated token of that line as FileSize.
            sw.WriteLine("dir /-C /N \"%BACKUP_PATH%\\%DATABASE_NAME%_TM_%datestr%.backup\" | find \"%DATABASE_NAME%_TM_%datestr%\" > temp.txt\r\n");
            sw.WriteLine("for /F \"tokens=4 delims= \" %%i in (temp.txt) do set FileSize=%%i\r\n"); //to extract only the file size
            sw.WriteLine("if (%FileSize%) == (\"\") set FileSize=0\r\n");
            sw.WriteLine("echo Setting last backup time in %DATABASE_NAME% to %datestr% and filesize to %FileSize%\r\n");

            sw.WriteLine("echo Vacuum analyse the database %DATABASE_NAME%\r\n");
            sw.WriteLine("\"%POSTGRESQL_PATH%\\bin\\psql.exe\" -U postgres -d %DATABASE_NAME% -c \"vacuum analyse;\"\r\n");

            // A KEEP_FILES_FOR of 0 takes this branch and skips purging. Otherwise delage32 from
            // VELBEFEN_DIR is given this database's _TM_ wildcard and the day count.
            sw.WriteLine("if  \"%KEEP_FILES_FOR%\" == \"0\" (\r\n");
            sw.WriteLine("	echo Purging of backup files is disabled.\r\n"); //skip if this feature is disabled
            sw.WriteLine(") ELSE (\r\n");
            sw.WriteLine("	echo Purging all backups files older than %KEEP_FILES_FOR% days\r\n");
            sw.WriteLine("	\"%VELBEFEN_DIR%\\delage32\" \"%BACKUP_PATH%\\%DATABASE_NAME%_TM_*.*\" %KEEP_FILES_FOR% /includeRO /includeH\r\n");
            sw.WriteLine(")	\r\n");
            sw.WriteLine(":end\r\n");
            sw.WriteLine("@echo on\r\n"); //turn echo back on
            // Close flushes the buffered text, so the script on disk is complete only after this
            // call.
            sw.Close();
        }
        public void fotos()
        {
            StreamWriter sw;
            // Writes the same script as datos, to BackupFotos.bat and with DATABASE_NAME set to
            // fotospk.
            sw = File.CreateText("C:\\OneAccess\\BackupFotos.bat");

            sw.Write("\r\n");
            sw.WriteLine("");
            sw.WriteLine("@echo off\r\n"); //turn echo off
            sw.WriteLine("set DATABASE_NAME=fotospk\r\n"); //database name
            sw.WriteLine("set POSTGRESQL_PATH=C:\\Archivos de Programa\\PostgreSQL\\9.4\r\n");
            sw.WriteLine("set VELBEFEN_DIR=C:\\OneA"); //main directory
            sw.WriteLine("set BACKUP_FOLDER=Backups\r\n"); //folder for the backup
            sw.WriteLine("set KEEP_FILES_FOR=60\r\n"); //delete all files older than x days.  x = 0 then disable this feature
            sw.WriteLine("set hours=%Time:~0,1%\r\n");
            sw.WriteLine("if (\"%hours%\") == (\" \") set hours=0\r\n");
            sw.WriteLine("set datestr=%Date:~-4,4%%Date:~-7,2%%Date:~-10,2%_%hours%%Time:~1,1%%Time:~3,2%%Time:~6,2%\r\n"); //some local convert as the dir command may vary depending on local
            sw.WriteLine("set sqltime=%Date:~-4,4%-%Date:~-7,2%-%Date:~-10,2% %hours%%Time:~1,1%:%Time:~3,2%:%Time:~6,2%\r\n"); //for database use
            sw.WriteLine("set datestr=%Date:~-4,4%%Date:~-10,2%%Date:~-7,2%_%hours%%Time:~1,1%%Time:~3,2%%Time:~6,2%\r\n"); //some local convert as the dir command may vary depending on local
            sw.WriteLine("set sqltime=%Date:~-4,4%-%Date:~-10,2%-%Date:~-7,2% %hours%%Time:~1,1%:%Time:~3,2%:%Time:~6,2%\r\n"); //for database use

            sw.WriteLine("set BACKUP_PATH=%VELBEFEN_DIR%\\%BACKUP_FOLDER%\r\n");
            sw.WriteLine("\"%POSTGRESQL_PATH%\\bin\\pg_dump.exe\" -U postgres -v -F c -Z 9 %DATABASE_NAME% > \"%BACKUP_PATH%\\%DATABASE_NAME%_TM_%datestr%.backup\"\r\n"); //run the database export, compress at level 9
            sw.WriteLine("echo Backup completed.  Compressed database is located at %BACKUP_PATH%\\%DATABASE_NAME%_TM_%datestr%.backup\r\n");

            sw.WriteLine("dir /-C /N \"%BACKUP_PATH%\\%DATABASE_NAME%_TM_%datestr%.backup\" | find \"%DATABASE_NAME%_TM_%datestr%\" > temp.txt\r\n");
            sw.WriteLine("for /F \"tokens=4 delims= \" %%i in (temp.txt) do set FileSize=%%i\r\n"); //to extract only the file size
            sw.WriteLine("if (%FileSize%) == (\"\") set FileSize=0\r\n");
            sw.WriteLine("echo Setting last backup time in %DATABASE_NAME% to %datestr% and filesize to %FileSize%\r\n");

            sw.WriteLine("echo Vacuum analyse the database %DATABASE_NAME%\r\n");
            sw.WriteLine("\"%POSTGRESQL_PATH%\\bin\\psql.exe\" -U postgres -d %DATABASE_NAME% -c \"vacuum analyse;\"\r\n");

            sw.WriteLine("if  \"%KEEP_FILES_FOR%\" == \"0\" (\r\n");
            sw.WriteLine("	echo Purging of backup files is disabled.\r\n"); //skip if this feature is disabled
            sw.WriteLine(") ELSE (\r\n");
            sw.WriteLine("	echo Purging all backups files older than %KEEP_FILES_FOR% days\r\n");
            sw.WriteLine("	\"%VELBEFEN_DIR%\\delage32\" \"%BACKUP_PATH%\\%DATABASE_NAME%_TM_*.*\" %KEEP_FILES_FOR% /includeRO /includeH\r\n");
            sw.WriteLine(")	\r\n");
            sw.WriteLine(":end\r\n");
            sw.WriteLine("@echo on\r\n"); //turn echo back on
            sw.Close();
        }

    }
}
