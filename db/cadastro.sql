create table CLIENTE (
  ID_CLIENTE integer not null primary key,
  NOME_CLIENTE varchar(50),
  DATA_NASCIMENTO date
);

create table DEPENDENTES (
  ID_DEPENDENTE integer not null primary key,
  ID_CLIENTE integer not null,
  NOME_DEPENDENTE varchar(50)
);

create generator GEN_CLIENTE_ID;
create generator GEN_DEPENDENTES_ID;
commit;
