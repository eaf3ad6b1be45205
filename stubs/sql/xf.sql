-- Stand-in for the XF system's database (XF can't be had here): only the table and columns that the
-- program's h_v_xf_Department view reads.
USE xf;

CREATE OR REPLACE TABLE Department (
  Code varchar(80) NOT NULL PRIMARY KEY,
  Name varchar(255) NOT NULL DEFAULT ''
);
